// Stand-in for SelsaRen.Common.Misc (the maker's shared library, not available): product ids.
namespace SelsaRen.Common.Misc
{
    /// <summary>Identifies a SelsaRen product.</summary>
    public enum SelsaRenProductId
    {
        /// <summary>The SelsaRen toolbox (the add-in's product).</summary>
        SELSAREN_TOOLBOX
    }
}

// Stand-in for the maker's licence server (SelsaRen.Activation, not available): it can never be reached, so activation always fails.
namespace SelsaRen.Activation
{
    /// <summary>Activation against the maker's licence server, which always refuses here.</summary>
    public class ActivationManager
    {
        private static readonly ActivationManager s_instance = new ActivationManager();

        private ActivationManager()
        {
        }

        /// <summary>The one activation manager.</summary>
        public static ActivationManager Instance()
        {
            return s_instance;
        }

        /// <summary>Always false: the licence server cannot be reached.</summary>
        public bool IsActivated
        {
            get { return false; }
        }

        /// <summary>Why activation fails.</summary>
        public string Reason
        {
            get { return "The licence server cannot be reached, so the product cannot be activated."; }
        }

        /// <summary>Tries to activate; always false (see Reason).</summary>
        public bool Activate()
        {
            return false;
        }
    }
}

namespace SelsaRen.Compare
{
    /// <summary>
    /// Sets the type of document to be processed
    /// </summary>
    public enum ScriptType
    {
        /// <summary>
        /// Type of the document is not defined
        /// </summary>
        None,
        /// <summary>
        /// Left side document
        /// </summary>
        Left,
        /// <summary>
        /// Right side document
        /// </summary>
        Right
    }
}

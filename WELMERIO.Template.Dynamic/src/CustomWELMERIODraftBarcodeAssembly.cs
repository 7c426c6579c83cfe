namespace WELMERIO.Template.Dynamic
{
    /// <summary>
    /// Summary description for CustomWELMERIODraftBarcodeAssembly.
    /// </summary>
    public interface CustomWELMERIODraftBarcodeAssembly
    {
        /// <summary>
        /// Return a subclass overriding the file methods, otherwise both return empty strings.
        /// </summary>
        CustomWELMERIODraftBarcodeAssemblyClass GetCustomBarcodeGenerator();
    }
}

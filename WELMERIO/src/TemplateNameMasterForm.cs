namespace WELMERIO.Forms
{
    /// <summary>
    /// Names of the product field templates (TempleteMap) whose fields TemplateFieldMasterForm keeps.
    /// </summary>
    public class TemplateNameMasterForm : NameMasterForm
    {
        public TemplateNameMasterForm()
            : base("Template Name Master", "TempleteMap", "iTempleteID", "vTempleteName", false, true, true) { }
    }
}

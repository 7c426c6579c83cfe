using System.Reflection;

// The product the main window's CloseAllOpenForms knows this library's forms by ("RUtil"): the debug log window
// stays open when a company is opened or closed.
[assembly: AssemblyProduct("RUtil")]

using System.Runtime.CompilerServices;

// The tests reach the module's own (internal) classes, as the POS window uses them.
[assembly: InternalsVisibleTo("WELMERIO.Tests")]

using System.Runtime.CompilerServices;

// The batch editor's services are internal; the tests call them directly.
[assembly: InternalsVisibleTo("Renrafen.Tests")]

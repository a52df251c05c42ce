using System.Runtime.CompilerServices;

// The editor's services and daos are internal; the tests reach them directly.
[assembly: InternalsVisibleTo("Renrafen.Tests")]

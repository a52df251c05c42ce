using System.Runtime.CompilerServices;

// The tests reach the shell's internal classes (the start, the presenters and their views).
[assembly: InternalsVisibleTo("Renrafen.Tests")]

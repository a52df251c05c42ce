using System.Runtime.CompilerServices;

// The tests check the repair decision through DownOrUpgradeToolService, which is internal.
[assembly: InternalsVisibleTo("Renrafen.Tests")]

// The tests (tests/Tests.csproj) drive the game's own internal classes; GenerateAssemblyInfo is off for every
// project (Directory.Build.props), so the attribute is written here.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

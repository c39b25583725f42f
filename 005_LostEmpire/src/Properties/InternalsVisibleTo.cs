// The xunit tests (tests/Tests.csproj) reach the game's internal classes.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

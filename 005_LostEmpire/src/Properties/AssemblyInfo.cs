using System.Runtime.CompilerServices;

// The tests (assembly Tests) play the game's rules through its classes, which are internal.
[assembly: InternalsVisibleTo("Tests")]

using System.Runtime.CompilerServices;

// The tests (assembly Tests) follow particles, images and cells, which are internal.
[assembly: InternalsVisibleTo("Tests")]

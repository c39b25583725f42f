/*
 * Declares an empty class whose only member is a public parameterless constructor.
 */
using ExcelLoader;

namespace LostEmpire.NewForms.Build
{
    class BuildDataAccesor
    {
        public BuildDataAccesor()
        {
        }

    }
}

/*
 * Declares an empty class with only a parameterless constructor.
 */
using LostEmpire.GameLogic;
using System.Data.OleDb;
using System.Runtime;

namespace LostEmpire.NewForms.Design.Access
{
    class DesignDataAccesor
    {
        public DesignDataAccesor()
        {
        }
    }
}

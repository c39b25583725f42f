/*
 * Pairs a Gadget with a local address string; both are set once in the constructor and exposed
 * only through read-only properties.
 */
using GameUI;

namespace LostEmpire.NewForms.WindowManagment
{
    class GadgetAdress
    {
        #region Variables

        private Gadget gadget;
        private string localAdress;
        
        public GadgetAdress(Gadget gadget, string localAdress)
        {
            this.gadget = gadget;
            this.localAdress = localAdress;
        }
        #endregion

        #region Function

        public string LocalAdress
        {
            get { return localAdress; }
        }
        public Gadget Gadget
        {
            get { return gadget; }
        }
        #endregion
    }
}

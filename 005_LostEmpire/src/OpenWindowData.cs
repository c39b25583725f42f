using LostEmpire.NewForms;

namespace LostEmpire
{
    /// <summary>
    /// Simple struct to he used as datatype for passing parameters to the WindowOpen GameEvent
    /// </summary>
    struct OpenWindowData
    {
        /// <summary>
        /// Carries the window to open together with an optional payload for the WindowOpen event.
        /// </summary>
        public WindowTypes windowType;
        public object optionalData;
        public OpenWindowData(WindowTypes windowType, object optionalData)
        {
            this.windowType = windowType;
            this.optionalData = optionalData;
        }
    }
}

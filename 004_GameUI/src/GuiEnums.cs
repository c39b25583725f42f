using System.Drawing;
using GameUI.Rendering;

namespace GameUI
{
    /// <summary>
    /// ButtonStates - A convenient enum for alternating between button states.
    /// </summary>
    public enum ButtonState { Pressed = 0, Released = 1 }

    // -----------------------------------------------------------------------

    /// <summary>
    /// ControlTypes - enum for the supported types of gadgets.
    /// </summary>
    public enum ControlTypes { 
        /// <summary>
        /// referencing a <see cref="Label"/> gadget
        /// </summary>
        Label = 0, 
        
        /// <summary>
        /// referencing a <see cref="Button"/> gadget
        /// </summary>
        Button = 1, 
        
        /// <summary>
        /// referencing a <see cref="CheckBox"/> gadget
        /// </summary>
        CheckBox, 
        
        /// <summary>
        /// referencing a <see cref="HSlider"/> gadget
        /// </summary>
        HSlider, 
        
        /// <summary>
        /// referencing a <see cref="HScrollBar"/> gadget
        /// </summary>
        HScrollBar,
        
        /// <summary>
        /// referencing a <see cref="VSlider"/> gadget
        /// </summary>
        VSlider, 
        
        /// <summary>
        /// referencing a <see cref="VScrollBar"/> gadget
        /// </summary>
        VScrollBar, 
        
        /// <summary>
        /// referencing a <see cref="ListBox"/> gadget
        /// </summary>
        ListBox,
        
        /// <summary>
        /// referencing a <see cref="DropDown"/> gadget
        /// </summary>
        DropDown,
        
        /// <summary>
        /// referencing a <see cref="Image"/> gadget
        /// </summary>
        Image, 
        
        /// <summary>
        /// referencing a <see cref="Layer"/> gadget
        /// </summary>
        Layer, 
        
        /// <summary>
        /// referencing a <see cref="Panel"/> gadget
        /// </summary>
        Panel, 
        
        /// <summary>
        /// referencing a <see cref="ProgressBar"/> gadget
        /// </summary>
        ProgressBar, 
        
        /// <summary>
        /// referencing a <see cref="TextBox"/> gadget
        /// </summary>
        TextBox,
        
        /// <summary>
        /// referencing a <see cref="Window"/> gadget
        /// </summary>
        Window,

        /// <summary>
        /// referencing a <see cref="LevelBar"/> gadget
        /// </summary>
        LevelBar,

        /// <summary>
        /// referencing a <see cref="Frame"/> gadget
        /// </summary>
        Frame
    }
}

using System;
using System.Drawing.Imaging;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace GameUI
{
    /// <summary>
    /// A design element is a single bitmap that is part of a larger texture.
    /// </summary>
    [Serializable]
    public class GuiDesignElement
    {
        public Texture Texture
        {
            get
            {
                return texture;
            }
            set
            {
                texture = value;
            }
        }

        //The location on the texture where this design element is.
        public float x, y, w, h;

        public string name;

        //Determines if this design element is single letter from a font
        public bool isFont;
        public int fontPosX;
        public int fontPosY;

        //Each piece needs to know the size of the orginal bitmap including
        //whatever empty space probably exists because of the packing.
        //the size should be in proportion of 1.0f being a full texture pixel count.
        public float texelWidth;
        public float texelHeight;

        //For normal textures we cannot get a better idea of the filelocation
        //with only x, y, w, and h so we need to save the full string for saving.
        public string fullFileString;

        //Texture for this element
        private Texture texture;
    }
}

/*
 * Loads one texture from a file with the shared battle device and passes it to the main menu
 * through SetNextTexture. SetTextureNameToLoad must be called before ThreadRun, whose signature
 * fits a thread entry point.
 */
using System;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;

namespace LostEmpire.NewForms.MainMenu
{
    class CreditsTextureLoader
    {
        Texture tempTexture;
        String textureName;
        MainMenuState mainMenu;
        public CreditsTextureLoader(MainMenuState mainMenu)
        {
            this.mainMenu = mainMenu;            
        }

        public void SetTextureNameToLoad(String fileName)
        {
            textureName = fileName;
        }

        public void ThreadRun()
        {            
            tempTexture = TextureLoader.FromFile(modBattleVars.Device, textureName);            
            mainMenu.SetNextTexture(tempTexture);
        }
    }
}

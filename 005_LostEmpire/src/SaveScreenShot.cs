/*
 * Copies the back buffer into a render-target texture with StretchRectangle and saves that texture
 * as a PNG in the screenshot folder, creating the folder first if it doesn't exist.
 */
using System;
using System.IO;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;

namespace LostEmpire
{
    class SaveScreenShot
    {
        public static void SaveScreenshot(Device device, Surface backBuffer)
        {

			String appFolderPath = GameData.getApplicationScreenShotFolder();

			using (Texture tempTexture = new Texture(device, GameSettings.GFXSetting.Width, GameSettings.GFXSetting.Height, 0, Usage.RenderTarget, backBuffer.Description.Format, Pool.Default))
			{
				Surface surface = tempTexture.GetSurfaceLevel(0);

				device.StretchRectangle(backBuffer, new System.Drawing.Rectangle(0, 0, backBuffer.Description.Width, backBuffer.Description.Height),
				surface, new System.Drawing.Rectangle(0, 0, backBuffer.Description.Width, backBuffer.Description.Height), TextureFilter.None);

				if (!System.IO.Directory.Exists(appFolderPath))
				{
					System.IO.Directory.CreateDirectory(appFolderPath);
				}

				//count the files in the directory and add 1.

				String[] files = System.IO.Directory.GetFiles(appFolderPath);
				// The number counts every file in the folder, not only screenshots, so with four
				// files present the new file becomes Screen5.png.
				int noOfFiles = files.Length + 1;


				// The folder path and file name are joined directly, so the folder path must
				// already end with a directory separator.
				TextureLoader.Save(appFolderPath + "Screen" + noOfFiles + ".png", ImageFileFormat.Png, tempTexture);


				tempTexture.Dispose();
				surface.Dispose();
			}
        }
    }
}

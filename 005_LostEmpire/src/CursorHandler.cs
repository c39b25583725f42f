/*
 * Loads three cursor files through the Win32 LoadCursorFromFile call into a dictionary keyed by
 * cursor type, and swaps the given form's cursor on request.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

class CursorHandler
{
    //instance Variables
    private Dictionary<cursorTypes, IntPtr> cursors;
    private Form form;

    public enum cursorTypes
    {
        standard = 0,
        mergeoff,
        mergeon
    }

    [DllImport("user32.dll")]
    public static extern IntPtr LoadCursorFromFile(string fileName);

    public CursorHandler(Form form)
    {
        this.form = form;
        cursors = new Dictionary<cursorTypes, IntPtr>();
        // LoadCursorFromFile signals a failed load by returning IntPtr.Zero instead of throwing,
        // so a zero handle can still be stored; the catch only covers exceptions, and entries
        // added before one stay in place.
        try
        {
            cursors.Add(cursorTypes.standard, LoadCursorFromFile(@"Content\cursors\Cursor.cur"));
            cursors.Add(cursorTypes.mergeon, LoadCursorFromFile(@"Content\cursors\CurserMergeOn.cur"));
            cursors.Add(cursorTypes.mergeoff, LoadCursorFromFile(@"Content\cursors\CurserMergeOff.cur"));
        }
        catch
        {
            Console.WriteLine("Failed to load one or more cursors");
        }
    }

    public void setCursor(cursorTypes type)
    {
        IntPtr cursorPointer;
        // A missing entry or a zero handle leaves the form's current cursor unchanged.
        if (cursors.TryGetValue(type, out cursorPointer) && cursorPointer != IntPtr.Zero)
        {
            form.Cursor = new Cursor(cursorPointer);
        }
    }
}

using Xamarin.Forms;

namespace TelriNor.Controls
{
    /// <summary>
    /// Editor drawn without the platform's underline (renderer work).
    /// </summary>
    public class BorderlessEditor : Editor
    {
    }
}

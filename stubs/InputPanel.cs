// Stand-in for the soft keyboard panel of the handheld (Microsoft.WindowsCE.Forms.InputPanel).
// A desktop has no soft keyboard: the panel only keeps the Enabled state that the forms set.
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        public InputPanel(IContainer container)
        {
            container.Add(this);
        }

        public bool Enabled { get; set; }
    }
}

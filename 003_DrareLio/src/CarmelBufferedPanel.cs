/*
 * Panel subclass that switches on double buffering as soon as it is constructed.
 */
using System.Windows.Forms;

namespace DrareLio
{
    public class CarmelBufferedPanel : Panel
    {
        public CarmelBufferedPanel()
        {
            this.DoubleBuffered = true;
        }

    }
}

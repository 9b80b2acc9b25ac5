using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Which module is addressed: MASTER is the transmitter, SLAVE the receiver.
    /// </summary>
    public enum MODE   
    {
        MASTER = 0, SLAVE
    }
}

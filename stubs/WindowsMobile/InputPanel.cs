// Stand-in for the Windows CE device API (Microsoft.WindowsCE.Forms): the soft input panel only keeps its flag.
namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        public bool Enabled { get; set; }
    }
}

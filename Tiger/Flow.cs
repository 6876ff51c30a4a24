using System;
using System.Text;

namespace Tiger
{
    /// <summary>
    /// Flow data read from the instrument (T1_FlowRead): ASCII text, shown as it is.
    /// </summary>
    public class Flow
    {
        private string _Text = "";

        public void LoadFromBytes(byte[] data)
        {
            string text = Encoding.ASCII.GetString(data).TrimEnd('\0');
            _Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        public override string ToString()
        {
            return _Text;
        }
    }
}

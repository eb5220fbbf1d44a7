using System.Text;

namespace ActionLayer
{
    public static class ActionHashMap
    {
        /// <summary>
        /// The hash of an animation name, the way Animator.StringToHash makes it: the CRC-32 of the
        /// name's UTF-8 bytes, as an int. The clip list asset stores its nameHash values this way.
        /// </summary>
        public static int Hash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
                }
            }
            return (int)~crc;
        }
    }
}

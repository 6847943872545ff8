/*
 * Pairs a 16-bit length with a byte array and exposes both through getter and setter methods; the
 * constructor sets the length first, then the data, through those setters.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;


namespace Frames
{
    class PacketFrame
    {
        short _length;
        /// <summary>
        /// Keeps the caller's array reference itself, so later writes to that array show through
        /// Data(); null is accepted, and nothing ties the array's size to _length.
        /// </summary>
        byte[] _data;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PacketFrame(short length, byte[] data)
        {
            this.SetLength(length);
            this.SetData(data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Length()
        {
            return this._length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLength(short value)
        {
            this._length = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Data()
        {
            return this._data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetData(byte[] value)
        {
            this._data = value;
        }
    }
}

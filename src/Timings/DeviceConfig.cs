/*
 * Holds thirteen numeric settings for one record: eleven signed 16-bit fields and two unsigned
 * 32-bit fields, each with a getter and a setter. The constructor takes all thirteen in field
 * order and passes each to its setter, so an object is fully populated once built. No method reads
 * more than one field, so the values never constrain one another.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing.Text;
using System.Drawing.Drawing2D;


namespace Timings
{
    /// <summary>
    /// Mutable, with no locking or validation; any setter can overwrite a value set by the
    /// constructor at any time.
    /// </summary>
    class DeviceConfig
    {
        short _identifier;
        short _kind;
        short _mode;
        short _priority;
        short _flags;
        short _level;
        short _status;
        /// <summary>
        /// Unlike the short fields, _timestamp and _duration are uint, holding 0 to 4294967295; an
        /// int cannot be passed without an explicit cast, and an unchecked cast of an int holding
        /// -1 gives 4294967295.
        /// </summary>
        uint _timestamp;
        uint _duration;
        short _channel;
        short _sequence;
        short _threshold;
        short _offset;

        /// <summary>
        /// Each argument goes through its setter in the listed order, identifier first and offset
        /// last; because each setter writes only its own field, reordering these calls changes
        /// nothing today, but any check added to a setter would run here too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeviceConfig(short identifier, short kind, short mode, short priority, short flags, short level, short status, uint timestamp, uint duration, short channel, short sequence, short threshold, short offset)
        {
            this.SetIdentifier(identifier);
            this.SetKind(kind);
            this.SetMode(mode);
            this.SetPriority(priority);
            this.SetFlags(flags);
            this.SetLevel(level);
            this.SetStatus(status);
            this.SetTimestamp(timestamp);
            this.SetDuration(duration);
            this.SetChannel(channel);
            this.SetSequence(sequence);
            this.SetThreshold(threshold);
            this.SetOffset(offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Identifier()
        {
            return this._identifier;
        }

        /// <summary>
        /// Stores the value as given; no uniqueness or range check is made, so two objects may
        /// share an identifier, and negative values are kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIdentifier(short value)
        {
            this._identifier = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Kind()
        {
            return this._kind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetKind(short value)
        {
            this._kind = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Mode()
        {
            return this._mode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMode(short value)
        {
            this._mode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Priority()
        {
            return this._priority;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPriority(short value)
        {
            this._priority = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Flags()
        {
            return this._flags;
        }

        /// <summary>
        /// Flags is a plain short; this class defines no bit meanings and neither masks nor tests
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFlags(short value)
        {
            this._flags = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Level()
        {
            return this._level;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLevel(short value)
        {
            this._level = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Status()
        {
            return this._status;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetStatus(short value)
        {
            this._status = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint Timestamp()
        {
            return this._timestamp;
        }

        /// <summary>
        /// Accepts any uint, and nothing here fixes the unit or starting point it counts from.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTimestamp(uint value)
        {
            this._timestamp = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint Duration()
        {
            return this._duration;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDuration(uint value)
        {
            this._duration = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Channel()
        {
            return this._channel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetChannel(short value)
        {
            this._channel = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Sequence()
        {
            return this._sequence;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSequence(short value)
        {
            this._sequence = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Threshold()
        {
            return this._threshold;
        }

        /// <summary>
        /// Threshold and offset are independent short fields; nothing compares them with _level or
        /// with any other value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetThreshold(short value)
        {
            this._threshold = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Offset()
        {
            return this._offset;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetOffset(short value)
        {
            this._offset = value;
        }
    }
}

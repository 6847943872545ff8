/*
 * Holds eight 16-bit signed settings, each in its own private field, with a paired getter and
 * setter for every field and a constructor that fills all eight at once through those setters. No
 * method reads one setting while writing another, so the values are independent and none is
 * checked or clamped.
 */
using System.Threading;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing.Text;
using System.Drawing.Drawing2D;


namespace Configs
{
    /// <summary>
    /// Plain mutable holder with no internal locking, so any caller of a setter can change an
    /// instance after construction, and callers sharing one across threads must order their writes
    /// themselves.
    /// </summary>
    class TimerConfig
    {
        short _interval;
        short _period;
        short _delay;
        short _window;
        short _limit;
        short _budget;
        short _retry;
        short _timeout;

        /// <summary>
        /// Writes through the setters rather than the fields, so any rule later put into a setter
        /// also covers construction; the setters run in parameter order, and since each touches
        /// only its own field, that order has no effect today.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimerConfig(short interval, short period, short delay, short window, short limit, short budget, short retry, short timeout)
        {
            this.SetInterval(interval);
            this.SetPeriod(period);
            this.SetDelay(delay);
            this.SetWindow(window);
            this.SetLimit(limit);
            this.SetBudget(budget);
            this.SetRetry(retry);
            this.SetTimeout(timeout);
        }

        /// <summary>
        /// NoInlining asks the JIT to keep this and every other accessor here as a real call rather
        /// than folding it into the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Interval()
        {
            return this._interval;
        }

        /// <summary>
        /// Accepts the full short range, -32768 to 32767, including zero and negatives, with no
        /// validation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetInterval(short value)
        {
            this._interval = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Period()
        {
            return this._period;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPeriod(short value)
        {
            this._period = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Delay()
        {
            return this._delay;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDelay(short value)
        {
            this._delay = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Window()
        {
            return this._window;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetWindow(short value)
        {
            this._window = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Limit()
        {
            return this._limit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLimit(short value)
        {
            this._limit = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Budget()
        {
            return this._budget;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBudget(short value)
        {
            this._budget = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Retry()
        {
            return this._retry;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetRetry(short value)
        {
            this._retry = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short Timeout()
        {
            return this._timeout;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTimeout(short value)
        {
            this._timeout = value;
        }
    }
}

/*
 * Reference-counted lock that raises OnLock only when the count goes from zero to one and OnUnlock
 * only when it drops back to exactly zero, so nested Lock/Unlock pairs fire the events once, at
 * the outermost level.
 */
using System;

namespace IxtaVik
{
    public class TzEventLocker
    {
        public event EventHandler OnLock = null;
        public event EventHandler OnUnlock = null;

        public int Level
        {
            get { return m_counter; }
        }

        public void Lock()
        {
            Locked = true;
        }

        public void Unlock()
        {
            Unlocked = true;
        }

        public bool Locked
        {
            get
            {
                return m_counter != 0;
            }
            set
            {
                if (value)
                {
                    // A second or later Lock only deepens the count and raises nothing.
                    m_counter++;
                    if (m_counter == 1 && OnLock!=null)
                    {
                        OnLock(this, EventArgs.Empty);
                    }
                }
                else
                {
                    // Each Unlock should pair with an earlier Lock; OnUnlock fires only on the
                    // step that lands the count on zero.
                    m_counter--;
                    if (m_counter == 0 && OnUnlock != null)
                    {
                        OnUnlock(this, EventArgs.Empty);
                    }
                }
            }
        }


        public bool Unlocked
        {
            get
            {
                return !Locked;
            }
            set
            {
                Locked = !value;
            }
        }

        public void Reset()
        {
            // Zeroes the count directly, so OnUnlock is not raised even if the locker was held.
            m_counter = 0;
        }

        int m_counter = 0;
    }
}

/*
 * Gives derived classes a one-way read-only flag: after MakeReadOnly, every CheckReadOnly call
 * throws.
 */
using System;

namespace netz
{
    public class ReadOnly
    {
        protected bool readOnly = false;
        protected void CheckReadOnly()
        {
            if (readOnly)
            {
                throw new Exception("E1002 Readonly");
            }
        }

        public void MakeReadOnly()
        {
            readOnly = true;
        }
    }
}

/*
 * Adds nothing to AsyncCompletedEventArgs; it only passes the error, cancel flag and user state to
 * the base.
 */
using System;
using System.ComponentModel;

namespace TALVENO.Server.BLL
{
    public class CalculatePrimeCompletedEventArgs :AsyncCompletedEventArgs
    {
        public CalculatePrimeCompletedEventArgs(Exception e, bool canceled, object state)
            : base(e, canceled, state)
        {
        }
    }
}

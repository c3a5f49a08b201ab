// Stand-in for the RSG promise library: Reject keeps the rejection, so a caller can read it.
using System;

namespace RSG
{
    public class Promise
    {
        public Exception Rejection { get; private set; }
        public void Reject(Exception ex) => Rejection = ex;
    }
}

// Stands in for the Xbox .NET Compact Framework's Thread.SetProcessorAffinity, which desktop .NET
// lacks.
using System;

namespace System.Threading
{
    public static class ThreadExtensions
    {
        extension(Thread thread)
        {
            /// <summary>
            /// Nothing to do: on the desktop the system places threads on processors.
            /// </summary>
            public void SetProcessorAffinity(params int[] processorNumbers)
            {
            }
        }
    }
}

// Stand-in for iText's iText.Kernel.PdfException: the error the stand-in raises when a PDF can't be read, laid out or written.
using System;

namespace iText.Kernel
{
    public class PdfException : Exception
    {
        public PdfException(string message)
            : base(message)
        {
        }

        public PdfException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

// Stand-in for the AxUnit runner's error types (AxUnit.Runner.Core): only what this plug-in uses.
using System;

namespace AxUnit.Runner.Core
{
    public enum ErrorCodes
    {
        LLVMModuleParseError,
        LLVMFuncSymFindError,
        LLVMIOReadAccessError
    }

    public class ExpectedException : Exception
    {
        public ExpectedException(string message, ErrorCodes errorCode) : base(message)
        {
            this.ErrorCode = errorCode;
        }

        public ExpectedException(Exception inner, ErrorCodes errorCode) : base(inner.Message, inner)
        {
            this.ErrorCode = errorCode;
        }

        public ErrorCodes ErrorCode { get; }
    }
}

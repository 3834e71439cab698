/*
 * Pairs a reader and a writer over one engine, so both resolve names to the same JIT-compiled
 * globals; each gets its own MarshalAccess.
 */
using AxUnit.Runner.Core.Runner;

namespace Runner_LLVM.ValueAccess
{
    public sealed class LlvmValueAccess : IValueAccess
    {
        public IValueReader Reader { get; private set; }
        public IValueWriter Writer { get; private set; }

        public LlvmValueAccess(ILLVMExecutionEngine engine)
        {
            this.Reader = new ValueReader(engine: engine, new MarshalAccess());
            this.Writer = new ValueWriter(engine: engine, new MarshalAccess());
        }
    }
}

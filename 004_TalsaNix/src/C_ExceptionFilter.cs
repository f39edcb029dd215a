using System;
using System.Reflection;

namespace TalsaNix
{
    /// <summary>
    /// Passes on the exception worth showing: wrappers that only say "a called method or a task
    /// failed" (reflection and tasks) give way to the exception they carry.
    /// </summary>
    public static class C_ExceptionFilter
    {
        public static Exception Check(Exception ex)
        {
            while (ex != null && ex.InnerException != null)
            {
                if (ex is TargetInvocationException)
                {
                    ex = ex.InnerException;
                    continue;
                }
                AggregateException aggregate = ex as AggregateException;
                if (aggregate != null && aggregate.InnerExceptions.Count == 1)
                {
                    ex = aggregate.InnerExceptions[0];
                    continue;
                }
                break;
            }
            return ex;
        }
    }
}

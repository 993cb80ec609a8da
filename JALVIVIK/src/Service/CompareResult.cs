/*
 * Collects the outcome of a comparison: a validity flag that starts true and turns false on any
 * error, one list holding both error and success messages, a separate warning list, and the last
 * exception passed in.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;
namespace JALVIVIK.Presentation.Service
{
    public class CompareResult
    {

        public CompareResult() {
            IsValid = true;
            Messages= new List<string>();
            Warnings = new List<string>();
        }
           
        public bool IsValid { get; set; }
        public List<string> Messages { get; set; }
        public List<string> Warnings { get; set; }
        public Exception Error { get; set; }

        public void AddError(string message)
        {
            IsValid = false;
            Messages.Add(message);
        }

        /// <summary>
        /// Error is replaced only when ex is given, so an earlier exception stays when later errors
        /// pass none.
        /// </summary>
        public void AddError(string message,Exception ex=null)
        {
            IsValid = false;
            Messages.Add(message);
            if (ex != null)
            {
                Error=ex;                
            }
        }

        public void AddSuccess(string message)
        {           
            Messages.Add(message);
        }
        public void AddWarnings(string message)
        {
            Warnings.Add(message);
        }

        /// <summary>
        /// Puts each warning on its own line; the result is an empty string when there is none.
        /// </summary>
        public string GetWarnings() 
        {
            StringBuilder warnings = new StringBuilder();
            if (Warnings.Any()) 
            {
                foreach (var item in Warnings)
                {
                    warnings.AppendLine(item);
                }                
            }
            
            return warnings.ToString();
        }

       
    }
}

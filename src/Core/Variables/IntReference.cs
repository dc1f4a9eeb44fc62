using System;

namespace Core.Variables
{
    /// <summary>
    /// The current value of an IntVariable.
    /// </summary>
    [Serializable]
    public class IntReference
    {
        public IntVariable Variable;

        public int Value
        {
            get { return Variable.GetValue(); }
        }
    }
}

using System;

namespace Core.Variables
{
    /// <summary>
    /// Either a constant or the current value of an IntVariable.
    /// </summary>
    [Serializable]
    public class IntReference
    {
        public bool UseConstant;
        public int ConstantValue;
        public IntVariable Variable;

        public int Value
        {
            get { return UseConstant ? ConstantValue : Variable.GetValue(); }
        }
    }
}

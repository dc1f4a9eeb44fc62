/*
 * ScriptableObject holding one int in a private field; IntReference reads it through GetValue.
 */
using UnityEngine;

namespace Core.Variables
{
    public class IntVariable : ScriptableObject
    {
        private int _value;

        public int GetValue()
        {
            return _value;
        }

        public void SetValue(int value)
        {
            _value = value;
        }
    }
}

/*
 * Serializable string wrapper that converts implicitly to its Value wherever a string is expected.
 */
using System;

namespace Core.Variables
{
    [Serializable]
    public class StringReference
    {
        public string Value;

        public static implicit operator string(StringReference reference)
        {
            return reference.Value;
        }
    }
}

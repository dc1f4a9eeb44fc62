using System.Collections.Generic;
using UnityEngine;

namespace Core.Sets
{
    /// <summary>
    /// Scene objects add and remove themselves at run time; Items keeps the order they were added.
    /// </summary>
    public class GameObjectRuntimeSet : ScriptableObject
    {
        public List<GameObject> Items = new List<GameObject>();

        public void Add(GameObject item)
        {
            if (!Items.Contains(item))
            {
                Items.Add(item);
            }
        }

        public void Remove(GameObject item)
        {
            Items.Remove(item);
        }
    }
}

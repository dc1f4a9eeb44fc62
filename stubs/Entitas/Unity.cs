// Stand-in for the Entitas ECS framework (small working replacement): the Unity link helpers and the code generator's context attribute.
using UnityEngine;

namespace Entitas.Unity {

    /// <summary>
    /// Ties a GameObject to the entity it shows; the link retains the entity until unlinked.
    /// </summary>
    public class EntityLink : MonoBehaviour {

        public IEntity entity { get; private set; }

        public void Link(IEntity entity) {
            this.entity = entity;
            entity.aerc.Retain(this);
        }

        public void Unlink() {
            entity.aerc.Release(this);
            entity = null;
        }
    }

    public static class GameObjectExtension {

        public static EntityLink Link(this GameObject gameObject, IEntity entity, IContext context) {
            var link = gameObject.GetEntityLink();
            if (link == null) {
                link = gameObject.AddComponent<EntityLink>();
            }

            link.Link(entity);
            return link;
        }

        public static void Unlink(this GameObject gameObject) {
            var link = gameObject.GetEntityLink();
            link.Unlink();
            Object.Destroy(link);
        }

        public static EntityLink GetEntityLink(this GameObject gameObject) {
            return gameObject.GetComponent<EntityLink>();
        }
    }
}

namespace Entitas.VisualDebugging.Unity {

    public static class GameObjectDestroyExtension {

        public static void DestroyGameObject(this GameObject gameObject) {
            Object.Destroy(gameObject);
        }
    }
}

namespace Entitas.CodeGeneration.Attributes {

    /// <summary>
    /// Names the context a component belongs to.
    /// </summary>
    public class ContextAttribute : System.Attribute {

        public ContextAttribute(string contextName) {
        }
    }
}

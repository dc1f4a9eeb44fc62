/*
 * Identifies a store item either as a platform store product, with separate Google and Apple ids,
 * or as a local coin-bought item with one id.
 */
namespace Store {
    public abstract class Identifier {
        public enum Type {
            Api,
            Local
        }

        public class Api : Identifier {
            public string GoogleItemId { get; }
            public string AppleItemId { get; }

            public Api(string googleItemId, string appleItemId) {
                GoogleItemId = googleItemId;
                AppleItemId = appleItemId;
            }

            public override Type GetType() {
                return Type.Api;
            }
        }

        public class Local : Identifier {
            public string Id { get; }

            public Local(string id) {
                Id = id;
            }

            public override Type GetType() {
                return Type.Local;
            }
        }

        /// <summary>
        /// Declared without new, this hides object.GetType for Identifier references and returns
        /// the enum that BuyStoreItem.Buy switches on.
        /// </summary>
        public abstract Type GetType();
    }
}

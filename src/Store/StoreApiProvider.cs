/*
 * Creates a UnityStoreApi in Start; Get returns null if called before Start runs.
 */
namespace Store {
    public class StoreApiProvider : Singleton<StoreApiProvider> {
        private IStoreApi _storeApi;

        void Start() {
            _storeApi = new UnityStoreApi();
        }

        public IStoreApi Get() {
            return _storeApi;
        }
    }
}

/*
 * Declares store operations: buying a product by id with a success callback, and restoring
 * products.
 */
namespace Store {
    public interface IStoreApi {
        void BuyProduct(string productId, System.Action onSuccessful);
		void RestoreProducts();
    }
}

/*
 * Looks up display text by key for every name translator here.
 */
namespace FenvoRo.Common {
    public interface IResourceProvider {
        string GetString(string id);
    }
}

/*
 * Lists the kinds of owner for a crypt key: none, contact, group, or provided key.
 */
namespace Chat.Core.Services
{
    public enum CryptKeyOwner
    {
        None,
        Contact,
        Group,
        KeyProvided
    }
}

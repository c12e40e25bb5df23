// The ZKWCryptoPlayerPrefs namespace, which the scripts import and never use: empty.
namespace ZKWCryptoPlayerPrefs
{
}

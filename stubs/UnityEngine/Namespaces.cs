// Stand-in for the namespaces UnityEngine.UI and UnityScript.Lang: some scripts import them and call
// nothing of them, so each is declared with one empty type and nothing more.
namespace UnityEngine.UI
{
    public static class Declared { }
}

namespace UnityScript.Lang
{
    public static class Declared { }
}

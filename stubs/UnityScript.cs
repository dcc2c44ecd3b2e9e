// Stand-in: the empty namespaces Boo.Lang, Boo.Lang.Runtime and UnityScript.Lang that src/ imports; no package serves them.
namespace Boo.Lang.Runtime { }
namespace UnityScript.Lang { }

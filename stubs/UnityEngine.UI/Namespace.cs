// Stand-in for UnityEngine.UI (engine UI): the code only names the namespace in using directives; no type of it is used
namespace UnityEngine.UI { static class UsingOnly { } }

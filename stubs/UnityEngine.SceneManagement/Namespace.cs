// Stand-in for UnityEngine.SceneManagement (engine scenes): the code only names the namespace in using directives; no type of it is used
namespace UnityEngine.SceneManagement { static class UsingOnly { } }

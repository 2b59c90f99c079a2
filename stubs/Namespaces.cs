// Stand-ins for DOTween (DG.Tweening) and the engine's audio mixing (UnityEngine.Audio), which no registry
// serves: src/ names these namespaces and calls nothing in them.
namespace DG.Tweening
{
}

namespace UnityEngine.Audio
{
}

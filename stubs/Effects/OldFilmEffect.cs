// Stand-in for the old-film camera image effect: a renderer effect with nothing to compute here,
// so a plain component that GameModes switches on and off through `enabled`.
public class OldFilmEffect : UnityEngine.MonoBehaviour
{
}

using UnityEngine;

/// <summary>
/// Lays the road: road patches end to end along z.
/// </summary>
public class GeneratorScript : MonoBehaviour
{
    public GameObject[] patches;
    public int initialPatches = 5;
    public float patchLength = 100f;
    /// <summary>
    /// Patches laid so far; the next one goes at noOfPatches * patchLength.
    /// </summary>
    public int noOfPatches;

    void Start()
    {
        InstantiateInitailPatches();
    }

    public void InstantiateInitailPatches()
    {
        for (int i = 0; i < initialPatches; i++)
        {
            GameObject patch = Instantiate(patches[noOfPatches % patches.Length]);
            patch.transform.position = new Vector3(0, 0, noOfPatches * patchLength);
            noOfPatches++;
        }
    }
}

using UnityEngine;

/// <summary>
/// The resource manager's place on "GameManager"; nothing calls it yet.
/// </summary>
public class ResourceManager : MonoBehaviour
{
}

// Stand-in for the bird controller of the world's bird package; the player only keeps a field of it.
using UnityEngine;

public class lb_BirdController : MonoBehaviour
{
}

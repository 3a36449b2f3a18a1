/*
 * A MonoInstance component whose Start is empty, so it adds no behaviour.
 */
using UnityEngine;

public class RewardButton : MonoInstance<RewardButton>
{
    void Start() {
    }
}

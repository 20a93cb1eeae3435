/*
 * Previews a reward result from the keyboard: keys 1, 2 and 3 show the matching chest alone and
 * start its opening coroutine under FxRoot. Each key also plays one chest effect and hides the
 * other, then re-times and resets the slot tweens. Co_Trail then lights the trails and back
 * effects in step with those tweens. Awake must run before any key press so all three boxes are
 * typed and hidden. Slots, Trails and BackFxs are indexed in parallel, and Co_Trail always uses
 * entries 0 to 2.
 */
using System.Collections;
using UnityEngine;

public class TestReward : MonoBehaviour
{
    public UIResultRewardBox[] Chests;
    public GameObject[] Slots;
    public GameObject[] Trails;
    public GameObject[] BackFxs;

    public Transform FxRoot;

    public GameObject SilverFx;
    public GameObject GoldFx;

    void Awake()
    {
        // Chests needs at least three entries, and each box is given its type once here, so a key
        // press only has to switch visibility.
        Chests[0].InitBox(RewardBoxType.BRONZE);
        Chests[1].InitBox(RewardBoxType.SLIVER);
        Chests[2].InitBox(RewardBoxType.GOLD);

        Chests[0].gameObject.SetActive(false);
        Chests[1].gameObject.SetActive(false);
        Chests[2].gameObject.SetActive(false);
    }

	void Update ()
    {
	    if(Input.GetKeyDown(KeyCode.Alpha1))
        {
            Chests[0].gameObject.SetActive(true);
            Chests[1].gameObject.SetActive(false);
            Chests[2].gameObject.SetActive(false);

            StartCoroutine(Chests[0].Co_OpenBox(FxRoot));
            // Keys 1 and 2 share SilverFx, and GoldFx is turned off so the two chest effects never
            // show together.
            var _silverFx = SilverFx.SetComponent<Fx>(true);
            _silverFx.Play();
            _silverFx.transform.SetParent(FxRoot);
            _silverFx.transform.ResetLocal();
            GoldFx.gameObject.SetActive(false);

            for (int i = 0; i < Slots.Length; i++)
            {
                foreach (var tween in Slots[i].GetComponents<UITweener>())
                {
                    // Slot i starts 0.1 s after slot i-1: with the 0.7 s base, slot 0 starts at
                    // 0.7 s and slot 2 at 0.9 s, which matches Co_Trail's 0.1 s steps.
                    tween.delay = 0.7f + i * 0.1f;
                }

                UITweenReset.Reset(Slots[i]);

                // Trails and BackFxs are hidden on every press so the reveal starts again from
                // nothing, which needs at least as many entries in them as in Slots.
                Trails[i].SetActive(false);
                BackFxs[i].SetActive(false);
            }

            StartCoroutine(Co_Trail(0.7f));
        }
	    if(Input.GetKeyDown(KeyCode.Alpha2))
        {
            Chests[0].gameObject.SetActive(false);
            Chests[1].gameObject.SetActive(true);
            Chests[2].gameObject.SetActive(false);

            StartCoroutine(Chests[1].Co_OpenBox(FxRoot));
            var _silverFx = SilverFx.SetComponent<Fx>(true);
            _silverFx.Play();
            _silverFx.transform.SetParent(FxRoot);
            _silverFx.transform.ResetLocal();
            GoldFx.gameObject.SetActive(false);

            for (int i = 0; i < Slots.Length; i++)
            {
                foreach (var tween in Slots[i].GetComponents<UITweener>())
                {
                    tween.delay = 0.7f + i * 0.1f;
                }

                UITweenReset.Reset(Slots[i]);

                Trails[i].SetActive(false);
                BackFxs[i].SetActive(false);
            }

            StartCoroutine(Co_Trail(0.7f));
        }
	    if(Input.GetKeyDown(KeyCode.Alpha3))
        {
            Chests[0].gameObject.SetActive(false);
            Chests[1].gameObject.SetActive(false);
            Chests[2].gameObject.SetActive(true);

            StartCoroutine(Chests[2].Co_OpenBox(FxRoot));
            var _goldFx = GoldFx.SetComponent<Fx>(true);
            _goldFx.Play();
            _goldFx.transform.SetParent(FxRoot);
            _goldFx.transform.ResetLocal();
            SilverFx.gameObject.SetActive(false);

            for (int i = 0; i < Slots.Length; i++)
            {
                foreach(var tween in Slots[i].GetComponents<UITweener>())
                {
                    // Gold uses a longer 1.5 s base, and the same value goes to Co_Trail so the
                    // trails stay aligned with the slot tweens.
                    tween.delay = 1.5f + i * 0.1f;
                }
    
                UITweenReset.Reset(Slots[i]);

                Trails[i].SetActive(false);
                BackFxs[i].SetActive(false);
            }

            StartCoroutine(Co_Trail(1.5f));
        }
	}

    /// <summary>
    /// After the delay, each of the three trails shows for 0.1 s. It is then swapped for its back
    /// effect while the next trail turns on in the same frame.
    /// </summary>
    IEnumerator Co_Trail(float delay)
    {
        // Realtime waits keep this timing independent of Time.timeScale, like the tween delays it
        // must match.
        yield return new WaitForSecondsRealtime(delay);

        Trails[0].SetActive(true);
        var _trail0 = Trails[0].SetComponent<Fx>(true);
        _trail0.Play();

        yield return new WaitForSecondsRealtime(0.1f);

        Trails[0].SetActive(false);
        // With the 0.7 s base this happens at 0.8 s, the same moment slot 1's tweens begin.
        BackFxs[0].SetActive(true);
        var _backfx0 = BackFxs[0].SetComponent<Fx>(true);
        _backfx0.Play();

        Trails[1].SetActive(true);
        var _trail1 = Trails[1].SetComponent<Fx>(true);
        _trail1.Play();

        yield return new WaitForSecondsRealtime(0.1f);

        Trails[1].SetActive(false);
        BackFxs[1].SetActive(true);
        var _backfx1 = BackFxs[1].SetComponent<Fx>(true);
        _backfx1.Play();

        Trails[2].SetActive(true);
        var _trail2 = Trails[2].SetComponent<Fx>(true);
        _trail2.Play();

        yield return new WaitForSecondsRealtime(0.1f);

        Trails[2].SetActive(false);
        BackFxs[2].SetActive(true);
        var _backfx2 = BackFxs[2].SetComponent<Fx>(true);
        _backfx2.Play();
    }
}

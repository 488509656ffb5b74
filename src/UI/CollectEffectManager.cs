using UnityEngine;

/// <summary>
/// Shows what the player collects as "+amount" over the object it came from.
/// </summary>
public class CollectEffectManager : MonoBehaviour
{
	public static CollectEffectManager instance = null;

	const float SHOW_TIME = 1.5f;

	public enum EffectType
	{
		Xp,
	}

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The effect shows after the delay, for SHOW_TIME seconds.
	/// </summary>
	public void AttachEffect(EffectType type, GameObject target, int amount, float delay)
	{
		GameObject effect = new GameObject(type + "Effect");
		effect.transform.parent = target.transform;
		PatchBlock block = effect.AddComponent<PatchBlock>();
		PatchBlock.Text text = block.FindPiece<PatchBlock.Text>("Amount");
		text.text = "+" + amount.ToString("#,0");
		block.InvalidateText(text);
		effect.SetActive(false);
		Tweener.ToDelay(delay, info => effect.SetActive(true), null, effect);
		Destroy(effect, delay + SHOW_TIME);
	}
}

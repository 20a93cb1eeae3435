/*
 * Drives two coin particle layers under children named coin1 and coin2. Awake looks them up and
 * keeps weak handles. SetCoinCount later splits a coin count between their emit rates, and a
 * missing child just leaves its half unapplied.
 */
using UnityEngine;
using System;

public class RubitDropFx : MonoBehaviour
{
	WeakReference<Xft.EffectLayer>	mCoinFxLayer;	// Xft4，WeakReference<T>是自己实现的
	WeakReference<Xft.EffectLayer>	mCoinFxLayer2;	// Xft4，WeakReference<T>是自己实现的
	
	// 不可以用Start，两个效果只有一个时会出现问题
	void Awake()
	{
		// Effect1
		Transform xEffect1 = transform.Find("coin1");
		if(xEffect1 != null)
		{
			mCoinFxLayer = (WeakReference<Xft.EffectLayer>)xEffect1.GetComponent<Xft.EffectLayer>();
		}
		
		// Effect2
		Transform xEffect2 = transform.Find("coin2");
		if(xEffect2 != null)
		{
			mCoinFxLayer2 = (WeakReference<Xft.EffectLayer>)xEffect2.GetComponent<Xft.EffectLayer>();
		}
	}
	
	/// <summary>
	/// 设置特效中的个数
	/// </summary>
	/// <param name="count"></param>
	public void	SetCoinCount(int count)
	{
		// Integer division gives the first layer the floor half and the second layer the rest, so
		// 7 coins give rates 3 and 4.
		int split = count / 2;
		
		// Effect1
		Xft.EffectLayer effect1 = mCoinFxLayer != null ? mCoinFxLayer.Get() : null;
		if(effect1 != null)
		{
			effect1.EmitRate	= split;
		}
		
		// Effect2
		Xft.EffectLayer effect2 = mCoinFxLayer2 != null ? mCoinFxLayer2.Get() : null;
		if(effect2 != null)
		{
			effect2.EmitRate	= count - split;
		}
	}
}

using UnityEngine;

/// <summary>
/// In-app products in the order of CSIAP.s_productIds: 0..4 childhood-coin packs, 5..9 game-coin
/// packs.
/// </summary>
public enum IAP_PRODUCT
{
	CHILDHOOD_COIN_1 = 0,
	CHILDHOOD_COIN_2,
	CHILDHOOD_COIN_3,
	CHILDHOOD_COIN_4,
	CHILDHOOD_COIN_5,
	GAME_COIN_1,
	GAME_COIN_2,
	GAME_COIN_3,
	GAME_COIN_4,
	GAME_COIN_5,
}

/*
 * Shifts result rank rows to make room for the player's rank; m_RankOrder index 0 is rank 1.
 * Example with four rows and rank 2: rows 1 and 2 slide 80 units down after a 0.5 s delay. Row 3
 * slides out to x = 500, and its callback ReOrder2 then moves it to (0, 280 - 80 * 2) = (0, 120).
 */
using UnityEngine;
using Holoville.HOTween;

public class CSResultRankRootScript : MonoBehaviour {

    public GameObject[] m_RankOrder;

    protected int m_PlayerRank = 0;

    void ReOrder(int playerrank) {
        
        m_PlayerRank = playerrank;
        //index = 0, rank = 1
        for (int i = 0; i < m_RankOrder.Length; i++) {
            //不是玩家的退贴
            if (i < playerrank - 1) {
                // Rows above the player's rank do not move.
                continue;
            }
            //如果是最後一個，則移動到檯外然後退下
            if (i == m_RankOrder.Length - 1) {
                CSCommonFunctionScript.LocalMoveTo(m_RankOrder[i].transform, new Vector3(500, m_RankOrder[i].transform.localPosition.y, -1), 0.5f, EaseType.EaseOutSine, ReOrder2);
            }
            else {
                CSCommonFunctionScript.LocalMoveTo(m_RankOrder[i].transform, new Vector3(m_RankOrder[i].transform.localPosition.x, m_RankOrder[i].transform.localPosition.y - 80, -1), 0.5f, EaseType.EaseOutSine, null, 0.5f);
            }
        }
    }

    void ReOrder2() {
        int i = m_RankOrder.Length - 1;
        // m_PlayerRank, stored by ReOrder, sets the target height: each rank is 80 units lower,
        // starting from 280.
        CSCommonFunctionScript.LocalMoveTo(m_RankOrder[i].transform, new Vector3(0, 280 - 80 * m_PlayerRank, -1), 0.5f, EaseType.EaseOutSine, null);
    }
}

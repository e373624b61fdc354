using UnityEngine;

/// <summary>
/// The attacker fairy's bonus missile (pooled by DataManager, fired by CreateBonusMissile): flies
/// to its target and hits the monster nearest it there (DataManager.AttackBonusMissileMonster).
/// </summary>
public class BonusMissile : MonoBehaviour
{
    // World units a second.
    const float Speed = 2f;

    public Vector3 TargetPosition;

    void Update()
    {
        DataManager DM = DataManager.instance;
        // Flies in the screen's plane: its own depth stays.
        Vector3 target = new Vector3(TargetPosition.x, TargetPosition.y, transform.localPosition.z);
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, Speed * Time.deltaTime * DM.GameSpeed);
        if (transform.localPosition != target)
            return;
        MonsterObject monster = DM.GetNearMonster(transform.localPosition);
        if (monster != null)
            DM.AttackBonusMissileMonster(monster);
        gameObject.SetActive(false);
    }
}

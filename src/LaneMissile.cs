using UnityEngine;

/// <summary>
/// A pooled missile that flies ahead from the hero and hits the first monster it meets, else
/// leaves the screen; it then goes back to its pool.
/// </summary>
public abstract class LaneMissile : MonoBehaviour
{
    // World units a second, and how near a monster counts as a hit.
    const float Speed = 2f;
    const float HitRange = 0.05f;

    void Update()
    {
        DataManager DM = DataManager.instance;
        transform.localPosition += new Vector3(Speed * Time.deltaTime * DM.GameSpeed, 0f, 0f);
        MonsterObject monster = DM.GetNearMonster(transform.localPosition);
        if (monster != null && monster.transform.localPosition.x - transform.localPosition.x <= HitRange)
        {
            Hit(monster);
            gameObject.SetActive(false);
        }
        else if (!Util.instance.isObjectInScreen(gameObject))
        {
            gameObject.SetActive(false);
        }
    }

    protected abstract void Hit(MonsterObject monster);
}

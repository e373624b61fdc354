/// <summary>The dog knight's super missile (DataManager.SuperAttackToMonster).</summary>
public class SuperMissile : LaneMissile
{
    protected override void Hit(MonsterObject monster)
    {
        DataManager.instance.SuperAttackToMonster(monster);
    }
}

/// <summary>The touch attack's sword energy (DataManager.AttackMonster).</summary>
public class SwordEnegy : LaneMissile
{
    protected override void Hit(MonsterObject monster)
    {
        DataManager.instance.AttackMonster(monster);
    }
}

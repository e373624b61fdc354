// Holders of the values DataManager keeps through its properties. The value is held as it is:
// the constructor's number is the holder's scrambling key, which is not used here.
public class SecValueInt32
{
    public SecValueInt32(int nKey) { }
    public int Value { get; set; }
}

public class SecValueInt64
{
    public SecValueInt64(long nKey) { }
    public long Value { get; set; }
}

public class SecValueFloat
{
    public float Value { get; set; }
}

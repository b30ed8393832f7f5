/// <summary>
/// Pairs a trait with an amount, both set by the constructor and left public.
/// </summary>
public class TraitQueueInfo {
    public TraitData trait;
    public int amount;

    public TraitQueueInfo(TraitData _trait, int _amount) {
        this.trait = _trait;
        this.amount = _amount;
    }
}

// All..Loanable in the order of TransferFilter_Panel's contract-status dropdown; any = no filter set.
public enum PlayerFilterStatus
{
    All,
    Free,
    Listed,
    Loanable,
    any
}

/// <summary>
/// Returns payment_class from the local total-payment record; uidx is not used.
/// </summary>
public class VirtualUserPaymentsDAO
{
    public VirtualUserPaymentsDAO()
    {
        
    }

    public int readUserTotalPayment(int uidx)
    {
        var userDate = VirtualUserTotalPaymentClassDB.get();

        return userDate.payment_class;
    }
}

// Stand-in for the PayPal.Forms billing package (not served by NuGet here). It takes no payment
// and talks to no one: Buy answers Cancelled (unpaid) unless a test's own call to AnswerNext sets
// the next answer to Error or Successful.
using System;
using System.Threading.Tasks;
using PayPal.Forms.Abstractions;

namespace PayPal.Forms
{
    public static class CrossPayPalManager
    {
        public static PayPalManager Current { get; } = new PayPalManager();
    }

    public class PayPalManager
    {
        PayPalStatus next = PayPalStatus.Cancelled;

        /// <summary>For tests only: the answer of the next Buy, which then falls back to Cancelled.</summary>
        public void AnswerNext(PayPalStatus status)
        {
            next = status;
        }

        public Task<PaymentResult> Buy(PayPalItem item, decimal tax, ShippingAddress address, PaymentIntent intent)
        {
            var status = next;
            next = PayPalStatus.Cancelled;
            var result = new PaymentResult { Status = status };
            if (status == PayPalStatus.Successful)
                result.ServerResponse = new ServerResponse { Response = new Response { Id = "PAY-" + Guid.NewGuid().ToString("N") } };
            return Task.FromResult(result);
        }
    }
}

namespace PayPal.Forms.Abstractions
{
    public enum PayPalStatus { Cancelled, Error, Successful }

    public enum PaymentIntent { Order }

    public class PayPalItem
    {
        public PayPalItem(string name, decimal price, string currency)
        {
        }
    }

    public class ShippingAddress
    {
    }

    public class PaymentResult
    {
        public PayPalStatus Status { get; set; }
        public ServerResponse ServerResponse { get; set; }
    }

    public class ServerResponse
    {
        public Response Response { get; set; }
    }

    public class Response
    {
        public string Id { get; set; }
    }
}

/*
 * Models message receipts, either one per root or a list. Each receipt ties a message id to a user
 * and a group, and its delivered and read times are nullable doubles, so either can be absent.
 */
namespace Chat.Core.Model
{
    public class SeenReceiptRootObject
    {
        public SeenReceipt receipt { get; set; }
    }
    
    public class SeenReceiptsRootObject
    {
        public SeenReceipt[] receipts { get; set; }
    }

    public class SeenReceipt
    {
        public string message_id { get; set; }
        public int user_id { get; set; }
        public int group_id { get; set; }
        public double? delivered_at { get; set; }
        public double? read_at { get; set; }
    }
}

/*
 * Wraps an IUpdate value together with the time it was last touched. Update always refreshes When,
 * but merges into the held Data only when the hash codes differ, so values with equal hashes count
 * as unchanged. Both Data and the incoming value must be non-null.
 */
using System;
using Chat.Core.Interfaces;

namespace Chat.Core.Model
{
    public class StoreData<T> where T : IUpdate<T>
    {
        public StoreData(T data)
        {
            this.When = DateTime.Now;
            this.Data = data;
        }

        public void Touch()
        {
            this.When = DateTime.Now;
        }

        public void Update(T data)
        {
            this.Touch();
            if (this.Data.GetHashCode() != data.GetHashCode())
            {
                this.Data.Update(data);
            }
        }

        public T Data { get; private set; }

        public DateTime When { get; private set; }

        public override string ToString()
        {
            return this.When + ": " + this.Data;
        }
    }
}

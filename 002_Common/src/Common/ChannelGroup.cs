using System;
using System.Collections;
using System.Collections.Specialized;

namespace Common
{
    /// <summary>
    /// Represents a group of <see cref="IChannel"/>.
    /// </summary>
    public class ChannelGroup : IDisposable
    {
        # region Dispose Interface

        private ListDictionary _channels = null;
        private IChannelCallBack _subscriber = null;

        /// <summary>
        /// Initializes the channel group with the specified
        /// <see cref="IChannelCallBack"/>.
        /// </summary>
        /// <param name="receiveSubscriber">
        /// An <see cref="IChannelCallBack"/>
        /// to be passed to all channel of the group.
        /// </param>
        public ChannelGroup(IChannelCallBack receiveSubscriber)
        {
            _subscriber = receiveSubscriber;
            this._channels = new ListDictionary();
            IsDisposed = false;
        }

        private bool _isDisposed = false;
        /// <summary>
        /// Determines whether this <see cref="ChannelGroup"/> is disposed.
        /// </summary>
        public bool IsDisposed
        {
            get { return this._isDisposed; }
            set { this._isDisposed = value; }
        }

        /// <summary>
        /// Disposes this <see cref="ChannelGroup"/>.
        /// </summary>
        public void Dispose()
        {
            // The flag is set before freeing, and nothing prevents a second call from freeing
            // every channel again.
            this.IsDisposed = true;
            this.Free();
        }

        # endregion

        /// <summary>
        /// Adds a channel associated with the specified <see cref="MSMQChannelKey"/>
        /// to this <see cref="ChannelGroup"/>.
        /// </summary>
        /// <param name="channelKey">
        /// A <see cref="MSMQChannelKey"/> to bind with the channel instance.
        /// </param>
        /// <returns>An <see cref="IChannel"/> of this key.</returns>
        public IChannel AddChannel(object channelKey)
        {
            // The type test already rejects null, so any non-string key, including null, returns
            // null without creating a channel.
            if (channelKey is System.String == false || channelKey == null)
                return null;

            string queueFriendlyName = (string)channelKey;
            try
            {
                IChannel channel = new MSMQChannel(new MSMQChannelKey( queueFriendlyName ), true);
                ((IChannelListener)channel).ReceiveSubscriber = _subscriber;

                // Only the dictionary update is locked; the channel is built outside the lock, so
                // two callers may each build a channel for the same name.
                lock (this._channels)
                {
                    // When the key is already present the stored channel is kept and the newly
                    // built one is still returned, but it is not tracked by the group and Free
                    // never reaches it.
                    if (this._channels.Contains(queueFriendlyName) == false)
                        this._channels.Add(queueFriendlyName, channel);
                }
                return channel;
            }
            catch (OMSException e)
            {
                // Construction failures are written to the console and reported as a null return
                // rather than thrown.
                Console.WriteLine(OMSException.Format(e));
                return null;
            }
        }

        /// <summary>
        /// Frees the channel by the specified <see cref="MSMQChannelKey"/>
        /// and removes it from this <see cref="ChannelGroup"/>.
        /// </summary>
        /// <param name="channelKey">The channel key to find the channel.</param>
        public void FreeChannel(object channelKey)
        {
            IChannel channel = null;
            // The entry is looked up and removed under the same lock so no other thread can find
            // it between the two steps.
            lock (this._channels)
            {
                if (this._channels.Contains(channelKey))
                {
                    channel = (IChannel)this._channels[channelKey];
                    this._channels.Remove(channelKey);
                }
            }
            // Free runs outside the lock so a slow release does not block other callers of the
            // group; an unknown key does nothing.
            if (channel != null)
            {
                channel.Free();
            }
        }

        /// <summary>
        /// Finds the channel that binds to the specified <see cref="MSMQChannelKey"/>.
        /// </summary>
        /// <param name="channelKey">The channel key to find the channel.</param>
        /// <returns>An <see cref="IChannel"/> if it is found; <c>NULL</c> otherwise.</returns>
        public IChannel FindChannel(object channelKey)
        {
            IChannel channel;
            lock (this._channels)
            {
                if (this._channels.Contains(channelKey))
                {
                    channel = (IChannel) this._channels[channelKey];
                }
                else
                    channel = null;
            }
            return channel;
        }

        /// <summary>
        /// Sends a message through the specified channel.
        /// </summary>
        /// <param name="channelKey">The channel key to find the channel.</param>
        /// <param name="obj">The message to be sent.</param>
        /// <param name="ePRIORITY">The priority of the sending message.</param>
        /// <returns>
        /// The result of the sending operation; a failed result if no channel was found.
        /// </returns>
        public IOperationResult Send(object channelKey, object obj, PRIORITY ePRIORITY)
        {
            // if no channel has found, just return a error-result;
            // otherwise return the result from the channel.
            IOperationResult result;
            // FindChannel releases the lock before returning, so the channel may be freed by
            // another thread before the send below runs.
            IChannel channel = FindChannel(channelKey);
            if (channel == null)
                result = new OperationResult(false);
            else
                result = ((IChannelSender)channel).Send(obj, ePRIORITY);
            return result;
        }

        /// <summary>
        /// Sends a message through the specified channel.
        /// The '<c>PRIORITY.NORMAL</c>' is default for message sent.
        /// </summary>
        /// <param name="channelKey">The channel key to find the channel.</param>
        /// <param name="obj">The message to be sent.</param>
        public IOperationResult Send(object channelKey, object obj)
        {
            // PRIORITY.NORMAL is the default for callers that give no priority.
            return this.Send(channelKey, obj, PRIORITY.NORMAL);
        }

        /// <summary>
        /// Starts listening the messages sending to the specified channel.
        /// </summary>
        /// <param name="channelKey">The channel key to find the channel.</param>
        public void StartListening(object channelKey)
        {
            // start listening if the channel found.
            IChannel channel = FindChannel(channelKey);
            if (channel != null)
            {
                ((IChannelListener)channel).StartListening();
            }
        }

        /// <summary>
        /// Starts listening the messages sending to all channels in the group.
        /// </summary>
        public void StartListening()
        {
            lock (this._channels)
            {
                // The lock is held for the whole loop, so every call to StartListening blocks
                // adds, finds and frees until all channels are started.
                foreach (DictionaryEntry entry in this._channels)
                {
                    if (entry.Value != null)
                    {
                        ((IChannelListener)entry.Value).StartListening();
                    }
                }
            }
        }

        /// <summary>
        /// Stops listening the messages sending to specified channel.
        /// </summary>
        /// <param name="channelKey">The channel key to find the channel.</param>
        public void StopListening(object channelKey)
        {
            // stop listening if the channel found.
            IChannel channel = FindChannel(channelKey);
            if (channel != null)
            {
                ((IChannelListener)channel).StopListening();
            }
        }

        /// <summary>
        /// Stops listening the messages sending to all channels in the group.
        /// </summary>
        public void StopListening()
        {
            lock (this._channels)
            {
                foreach (DictionaryEntry entry in this._channels)
                {
                    if (entry.Value != null)
                    {
                        ((IChannelListener)entry.Value).StopListening();
                    }
                }
            }
        }

        /// <summary>
        /// Frees all channels.
        /// </summary>
        public void Free()
        {
            // Channels are freed but left in the dictionary, so FindChannel and Send can still
            // return freed channels afterwards.
            lock (this._channels)
            {
                foreach (DictionaryEntry entry in this._channels)
                {
                    if (entry.Value != null)
                    {
                        ((IChannel)entry.Value).Free();
                    }
                }
            }
        }
    }
}

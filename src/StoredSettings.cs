/*
 * Holds the working buffer size, transmit offset and MMCSS flag beside a stored copy of them, and
 * leaves Load and Save to subclasses. IsChanged compares the working values with the stored ones,
 * IsDefault compares them with the constants, and Revert copies the stored values back. Device
 * details such as name, sample rate and channel count sit beside them as plain public fields.
 */
using System;

namespace BraveVex
{
	public abstract class StoredSettings
	{
		public const uint defaultBufferSize = 256U;   //samples per channel

		public const uint defaultTxOffset = 8U;       //samples per channel 

		public const uint minimumBufferSize = 8U;    //samples per channel

		public const bool defaultRegWithMMCSS = true;

		/// <summary>
		/// Stored values start at 0, so IsChanged reports true after construction until a subclass
		/// fills them in.
		/// </summary>
		protected  uint  storedBufferSize;

		protected uint storedTxOffset;

		protected bool storedRegWithMMCSS = defaultRegWithMMCSS;

		protected uint bufferSize;

		protected uint txOffset;

		/// <summary>
		/// Writes the fields directly, skipping the BufferSize check.
		/// </summary>
		protected StoredSettings()
		{
			bufferSize = defaultBufferSize;
			txOffset = defaultTxOffset;
			this.RegisterWithMMCSS = defaultRegWithMMCSS;
		}

		public abstract void Load();

		public abstract void Save();

		public bool RegisterWithMMCSS { get; set; }

		public UInt32 SampleRate = 0U;
		public UInt32 ClockReferences = 0U;

		public bool DevicePresent = false;
		public String DeviceName;
		public String SerialNumber;
		public String FwVersion;
		public String HwVersion;
		public UInt32 NumChannels = 0U;

		public uint BufferSize
		{
			get
			{
				return bufferSize;
			}

			set
			{
				// Only sizes listed in GlobalConstants.allowedBufferSizesInteger are kept; any
				// other value, for example 100 if it is absent from that list, becomes 256.
				if (Array.Exists(GlobalConstants.allowedBufferSizesInteger, delegate (int allowedSize) { return allowedSize == value; }))
				{
					this.bufferSize = value;
				}
				else
				{
					this.bufferSize = defaultBufferSize;
				}
			}
		}

		public uint TxOffset
		{
			get
			{
				return txOffset;
			}

			set
			{
				// No range check is made on the offset.
				this.txOffset = value;
			}
		}

		public bool IsDefault
		{
			get
			{
				if ((this.BufferSize != defaultBufferSize) || (this.TxOffset != defaultTxOffset) || (this.RegisterWithMMCSS != defaultRegWithMMCSS))
				{
					return false;
				}

				return true;
			}
		}

		public bool IsChanged
		{
			get
			{
				if ((this.BufferSize != storedBufferSize) || (this.TxOffset != storedTxOffset) || (this.RegisterWithMMCSS != storedRegWithMMCSS))
				{
					return true;
				}

				return false;
			}
		}

		public void SetDefault()
		{
			this.bufferSize = defaultBufferSize;
			this.txOffset = defaultTxOffset;
			this.RegisterWithMMCSS = defaultRegWithMMCSS;
		}

		public void Revert()
		{
			// Goes through the BufferSize setter, so a stored size not in the allowed list comes
			// back as 256 rather than as stored.
			this.BufferSize = storedBufferSize;
			this.TxOffset = storedTxOffset;
			this.RegisterWithMMCSS = storedRegWithMMCSS;
		}
	}
}

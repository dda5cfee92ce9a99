using System;
using System.Data.SqlTypes;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace UI.UserControls
{
	/// <summary>
	/// Static helpers that turn objects to and from BinaryFormatter bytes; the private constructor
	/// stops instances from being created.
	/// </summary>
	public class SerializationHelper
	{
		private SerializationHelper()
		{
		}

		/// <summary>
		/// Lets the formatter build only the pictures that the site stores (company logos) and
		/// refuses any other type that the bytes name.
		/// </summary>
		internal sealed class BitmapBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				if (typeName != typeof(System.Drawing.Bitmap).FullName)
					throw new SerializationException("Type not allowed: " + typeName);
				return typeof(System.Drawing.Bitmap);
			}
		}

		/// <summary>
		/// The object graph must be marked serializable, or Serialize throws a
		/// SerializationException, which is passed up to the caller.
		/// </summary>
		public static Byte[] ObjectToByteArray(Object objectToConvert)
		{
			// Get a memory stream
			Stream objStream = new MemoryStream();
			try
			{
			// Serialize the object onto the stream and then return an array of its bytes
			BinaryFormatter objEncoder = new BinaryFormatter();
			objEncoder.Serialize(objStream, objectToConvert);
			// ToArray copies the whole buffer no matter where the position is, so this seek does
			// not change the result.
			objStream.Seek(0, SeekOrigin.Begin);
			return ((MemoryStream)objStream).ToArray();
			}
			catch (SerializationException serEx)
			{
				// Bubble the exception up
				throw serEx;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Close the stream
				objStream.Close();
			}
		}

		/// <summary>
		/// Null input gives null; empty or broken bytes, or bytes of any type but a Bitmap, make
		/// Deserialize throw, and the exception goes to the caller.
		/// </summary>
		public static object ByteArrayToObject(Byte[] sqlBinary) 
		{
			// Get a memory stream
			Stream objStream = new MemoryStream();

			try
			{
			// If the incoming byte array is null, return a null object
			if(sqlBinary == null)	
				return null;
			byte[] objByteArray = sqlBinary;

			// Write the byte array into the memory stream and seek to the beginning
			objStream.Write(objByteArray, 0, objByteArray.Length);
			// Writing leaves the position at the end, so without this seek Deserialize would find
			// no data to read.
			objStream.Seek(0, SeekOrigin.Begin);

			// Retrieve the object from the byte stream
			BinaryFormatter objBinFormatter = new BinaryFormatter();
			objBinFormatter.Binder = new BitmapBinder();
			Object objDecodedObject = objBinFormatter.Deserialize(objStream);            
			return objDecodedObject;
			}
			catch (SerializationException serEx)
			{
				// Bubble the exception up
				throw serEx;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Close the stream
				objStream.Close();
			}
		}

		/// <summary>
		/// Same as the byte[] overload but for a database binary value; SqlBinary.Null gives null
		/// rather than throwing on Value.
		/// </summary>
		public static object ByteArrayToObject(SqlBinary sqlBinary) 
		{
			// Get a memory stream
			Stream objStream = new MemoryStream();

			try
			{
			// If the incoming sql binary object is null, return a null object
			if(sqlBinary.IsNull)	
				return null;
			byte[] objByteArray = (byte[])sqlBinary.Value;

			// Write the byte array into the memory stream and seek to the beginning
			objStream.Write(objByteArray, 0, objByteArray.Length);
			objStream.Seek(0, SeekOrigin.Begin);

			// Retrieve the object from the byte stream
			BinaryFormatter objBinFormatter = new BinaryFormatter();
			objBinFormatter.Binder = new BitmapBinder();
			Object objDecodedObject = objBinFormatter.Deserialize(objStream);            
			return objDecodedObject;
			}
			catch (SerializationException serEx)
			{
				// Bubble the exception up
				throw serEx;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Close the stream
				objStream.Close();
			}
		}
	}
}

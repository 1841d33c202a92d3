/*
 * Holds one reward entry as a plain data record, a type string paired with a count, with no
 * behaviour of its own.
 */
using UnityEngine;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.IO;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Prng;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Asn1.X509;
using System.Security.Cryptography;

namespace RankingServer{
	/// <summary>
	/// The attribute lets Unity's serializer read and write these public fields.
	/// </summary>
	[System.Serializable]
	public class S2CRewardItem
	{
	  public string itemType;
	  public int itemCount;
	}
}

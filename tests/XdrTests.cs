/*
 * Tests the binary Save and Load of message classes. Types are found by reflection in the assembly
 * that holds Master_UserLevel, and each one runs both as a standalone message and as a
 * sub-message. AssertRoundTrip chains the helpers: Create, Fill with seeded values, Save, compare
 * the byte count with GetLength, Load into a fresh instance, then compare every public field.
 * Fixed-byte tests cover the identifier header, list replacement, a rejected identifier and a
 * dictionary-based message. Parallel test runs are turned off for the assembly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using XDR;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class XdrTests
{
	/// <summary>
	/// Returns concrete subclasses of IMessage that also pass the given filter.
	/// </summary>
	static IEnumerable<Type> MessageTypes(Func<Type, bool> which)
	{
		return typeof(Master_UserLevel).Assembly.GetTypes()
			.Where(t => t.IsSubclassOf(typeof(IMessage)) && !t.IsAbstract && which(t));
	}

	public static IEnumerable<object[]> MasterRows()
	{
		return MessageTypes(t => t.Name.StartsWith("Master_")).Select(t => new object[] { t.Name });
	}

	public static IEnumerable<object[]> NetworkMessages()
	{
		return MessageTypes(t => t.Namespace == "XDR.game" || t.Namespace == "WooparooAction").Select(t => new object[] { t.Name });
	}

	static IMessage Create(string name)
	{
		// Single throws if no type, or more than one type, carries the name, so a duplicate class
		// name fails the test.
		return (IMessage)Activator.CreateInstance(MessageTypes(t => t.Name == name).Single());
	}

	// Gives every public field a value of its type that differs from field to field.
	static void Fill(object message, int seed)
	{
		foreach (FieldInfo field in message.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// The seed is raised before each field, so the first field gets seed+7. For seed 16,
			// the fields get 23, 30, 37 and so on.
			seed += 7;
			Type type = field.FieldType;
			if (type == typeof(Dictionary<string, string>))
			{
				// Writes into the dictionary the field already holds, so the field must be
				// non-null. Existing entries are kept, and a non-ASCII key is added.
				Dictionary<string, string> map = (Dictionary<string, string>)field.GetValue(message);
				map["키" + seed] = "값";
				map["key"] = seed.ToString();
			}
			else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)field.GetValue(message);
				// Clearing first makes the list hold exactly three elements, seeded s, s+1 and
				// s+2.
				list.Clear();
				for (int i = 0; i < 3; i++)
				{
					list.Add(Value(type.GetGenericArguments()[0], seed + i));
				}
			}
			else
			{
				field.SetValue(message, Value(type, seed));
			}
		}
	}

	static object Value(Type type, int seed)
	{
		if (type == typeof(string)) return "값 " + seed;
		// Adding 0.25 keeps the float exactly representable, so Equals can compare it after a
		// round trip.
		if (type == typeof(float)) return seed + 0.25f;
		if (typeof(IMessage).IsAssignableFrom(type))
		{
			IMessage sub = (IMessage)Activator.CreateInstance(type);
			// Nested messages are flagged as sub-messages before they are filled.
			sub.SetSubMessageFlag(true);
			Fill(sub, seed);
			return sub;
		}
		// Keeps integers in 1..250, so they fit even a byte and are never zero. Seed 23 gives 24,
		// and seed 250 gives 1.
		return Convert.ChangeType(seed % 250 + 1, type);
	}

	static void AssertSameFields(object expected, object actual)
	{
		foreach (FieldInfo field in expected.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object a = field.GetValue(expected), b = field.GetValue(actual);
			if (a is IDictionary da)
			{
				// Dictionaries are compared as whole collections, while lists are compared element
				// by element and recurse into nested messages.
				Assert.Equal(da, (IDictionary)b);
			}
			else if (a is IList la)
			{
				IList lb = (IList)b;
				Assert.Equal(la.Count, lb.Count);
				for (int i = 0; i < la.Count; i++)
				{
					if (la[i] is IMessage) AssertSameFields(la[i], lb[i]);
					else Assert.Equal(la[i], lb[i]);
				}
			}
			else if (a is IMessage) AssertSameFields(a, b);
			else Assert.True(Equals(a, b), expected.GetType().Name + "." + field.Name + ": " + a + " != " + b);
		}
	}

	static byte[] Save(IMessage message)
	{
		MemoryStream memory = new MemoryStream();
		message.Save(new BinaryWriter(memory));
		return memory.ToArray();
	}

	static void AssertRoundTrip(string name, bool subMessage)
	{
		IMessage sent = Create(name);
		sent.SetSubMessageFlag(subMessage);
		Fill(sent, name.Length);
		byte[] bytes = Save(sent);
		// The length reported in advance must match what Save actually wrote.
		Assert.Equal(bytes.Length, sent.GetLength());

		IMessage received = Create(name);
		received.SetSubMessageFlag(subMessage);
		MemoryStream memory = new MemoryStream(bytes);
		received.Load(new BinaryReader(memory));
		// Load must consume exactly the saved bytes.
		Assert.Equal(bytes.Length, memory.Position);
		AssertSameFields(sent, received);
	}

	[Theory]
	[MemberData(nameof(MasterRows))]
	public void MasterRowRoundTripsAsMessageAndSubMessage(string name)
	{
		AssertRoundTrip(name, false);
		AssertRoundTrip(name, true);
	}

	[Theory]
	[MemberData(nameof(NetworkMessages))]
	public void NetworkMessageLoadsWhatIsSent(string name)
	{
		AssertRoundTrip(name, false);
		AssertRoundTrip(name, true);
	}

	[Fact]
	public void StandaloneMessageStartsWithItsIdentifierBigEndian()
	{
		Master_UserLevel row = new Master_UserLevel();
		row.key_userLevel = 9;
		byte[] bytes = Save(row);
		// The first four bytes must be the message identifier in big-endian order.
		Assert.Equal(new byte[] { 0x05, 0x0A, 0x2A, 0xEA }, bytes.Take(4));
		// The byte directly after the identifier must be 9, the value given to key_userLevel.
		Assert.Equal(9, bytes[4]);
	}

	[Fact]
	public void ListKeepsItsEntriesAndTheFieldsAfterIt()
	{
		Master_GemTradeItem item = new Master_GemTradeItem();
		item.itemSerialNo = 3;
		item.countPerUserLevel.AddRange(new uint[] { 10, 20, 30 });
		item.priceType = 2;
		item.price = 500;
		item.resourcePath = "Icon/gem";
		Master_GemTradeItem read = new Master_GemTradeItem();
		// The stale entry 99 checks that Load replaces the list instead of appending to it.
		read.countPerUserLevel.Add(99);
		read.Load(new BinaryReader(new MemoryStream(Save(item))));
		Assert.Equal(new uint[] { 10, 20, 30 }, read.countPerUserLevel);
		Assert.Equal(500u, read.price);
		Assert.Equal("Icon/gem", read.resourcePath);

		Master_FoodAmountPerFeed empty = new Master_FoodAmountPerFeed();
		// A default Master_FoodAmountPerFeed must save to 12 bytes.
		Assert.Equal(12, Save(empty).Length);
	}

	[Fact]
	public void WrongIdentifierIsRefusedAndLeavesTheFields()
	{
		byte[] otherRow = Save(new Master_UserLevel());
		Master_Food kept = new Master_Food();
		Fill(kept, 50);
		Master_Food target = new Master_Food();
		// Both objects are filled with seed 50, so they start identical. A failed Load must leave
		// target equal to kept.
		Fill(target, 50);
		Assert.Throws<XDRException>(() => target.Load(new BinaryReader(new MemoryStream(otherRow))));
		AssertSameFields(kept, target);
	}

	static byte[] FlavorRecord(bool withHeader)
	{
		MemoryStream memory = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(memory);
		// Only a standalone record starts with the identifier; the sub-message form has no header.
		if (withHeader)
		{
			XDR.Translator.Serializer.SaveInt(writer, FlavorMessage.nMsgID);
		}
		XDR.Translator.Serializer.SaveString(writer, "Warning.Version", "utf-8");
		// After the first string, an int 2 is followed by two key/value string pairs.
		XDR.Translator.Serializer.SaveInt(writer, 2);
		XDR.Translator.Serializer.SaveString(writer, "URL", "utf-8");
		XDR.Translator.Serializer.SaveString(writer, "https://store.example/app", "utf-8");
		XDR.Translator.Serializer.SaveString(writer, "Version", "utf-8");
		XDR.Translator.Serializer.SaveString(writer, "2.0", "utf-8");
		return memory.ToArray();
	}

	[Fact]
	public void FlavorMessageLoadsTheFlavorAsMessageAndSubMessage()
	{
		foreach (bool sub in new[] { false, true })
		{
			FlavorMessage message = new FlavorMessage();
			message.SetSubMessageFlag(sub);
			// The header is included only when the message is not a sub-message.
			MemoryStream memory = new MemoryStream(FlavorRecord(!sub));
			message.Load(new BinaryReader(memory));
			Assert.Equal(memory.Length, memory.Position);
			Assert.Equal("https://store.example/app", (string)message._flavor["URL"]);
			Assert.Equal("2.0", (string)message._flavor["Version"]);
			// A key that was never sent must read back as null.
			Assert.Null(message._flavor["Missing"]);
		}
	}
}

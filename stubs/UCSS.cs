// Stand-in for the UCSS networking plug-in (not shipped here): a real HTTP GET per call, done before the call returns.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using UnityEngine;

namespace Ucss
{
	public static class UCSS
	{
		public static class HTTP
		{
			static int lastTransaction;
			static readonly HashSet<string> transactions = new();

			public static string GetString(string url, Action<string, string> onDone, Action<string, string> onError, Action<string> onTimeOut, int timeoutSeconds) =>
				Get(url, (body, id) => onDone(Encoding.UTF8.GetString(body), id), onError, onTimeOut, timeoutSeconds);

			// The texture has the size that the PNG's header gives.
			public static string GetTexture(string url, Action<Texture2D, string> onDone, Action<string, string> onError, Action<string> onTimeOut, int timeoutSeconds) =>
				Get(url, (body, id) => onDone(new Texture2D(BinaryPrimitives.ReadInt32BigEndian(body.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(body.AsSpan(20))), id), onError, onTimeOut, timeoutSeconds);

			public static void RemoveTransaction(string transactionId) => transactions.Remove(transactionId);

			static string Get(string url, Action<byte[], string> onDone, Action<string, string> onError, Action<string> onTimeOut, int timeoutSeconds)
			{
				string id = "transaction-" + ++lastTransaction;
				transactions.Add(id);
				byte[] body;
				try
				{
					using HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(timeoutSeconds) };
					body = client.GetByteArrayAsync(url).GetAwaiter().GetResult();
				}
				catch (OperationCanceledException)
				{
					onTimeOut(id);
					return id;
				}
				catch (Exception e)
				{
					onError(e.Message, id);
					return id;
				}
				transactions.Remove(id);
				onDone(body, id);
				return id;
			}
		}
	}
}

// Stand-in for the game's servers: the generic answer rule. The packet classes a serializer
// knows are found by reflection; a request XxReqPacket is answered by the class whose name swaps
// the direction prefix and Req for Ans (or Res, Notify, ...), and the answer's fields are filled
// from the fields of the same name in the account and then in the request.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ProtoBuf.Meta;
using SytaVia;

namespace M2Servers
{
    public class Packets
    {
        static readonly string[] AnswerSuffixes = { "Ans", "Res", "Notify", "Noti", "Bct", "" };

        readonly Dictionary<string, Type> mByName = new Dictionary<string, Type>();

        public Packets(TypeModel model)
        {
            foreach (var type in typeof(PacketBase).Assembly.GetTypes())
            {
                if (type.IsAbstract || !typeof(PacketBase).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
                    continue;
                if (!model.IsDefined(type) || mByName.ContainsKey(type.Name))
                    continue;
                mByName.Add(type.Name, type);
            }
        }

        public Type Find(string name)
        {
            Type type;
            return mByName.TryGetValue(name, out type) ? type : null;
        }

        /// <summary>
        /// The answer class of a request by name: CGXxxReqPacket gives GCXxxAnsPacket (or Res,
        /// Notify, ...); a request without Req (CGXxxPacket) gives GCXxxPacket or GCXxxAnsPacket.
        /// </summary>
        public Type AnswerTypeOf(Type request, string answerPrefix)
        {
            string name = request.Name;
            string stem = name.Substring(2, name.Length - 2 - "Packet".Length);
            foreach (var tail in new[] { "Req", "Noti", "To", "" })
            {
                if (tail.Length > 0 && !stem.EndsWith(tail))
                    continue;
                string core = stem.Substring(0, stem.Length - tail.Length);
                foreach (var suffix in AnswerSuffixes)
                {
                    var type = Find(answerPrefix + core + suffix + "Packet");
                    if (type != null)
                        return type;
                }
            }
            return null;
        }

        public PacketBase Create(Type type)
        {
            return (PacketBase)Activator.CreateInstance(type);
        }

        /// <summary>
        /// A new answer of the given class, filled from the sources in order (later ones win);
        /// a list, map or class field of a type the answer holds only once also takes the account's
        /// value of that type.
        /// </summary>
        public PacketBase Answer(Type type, Account account, object request)
        {
            var answer = Create(type);
            FillByType(answer, account);
            Fill(answer, account);
            if (request != null)
                Fill(answer, request);
            return answer;
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            return type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.IsInitOnly && f.Name != "PacketId" && f.Name != "FootPrint");
        }

        /// <summary>
        /// Copies every public field of source whose name and type the target shares.
        /// </summary>
        public static void Fill(object target, object source)
        {
            var sourceFields = Fields(source.GetType()).ToDictionary(f => f.Name);
            foreach (var field in Fields(target.GetType()))
            {
                FieldInfo from;
                if (!sourceFields.TryGetValue(field.Name, out from) || !field.FieldType.IsAssignableFrom(from.FieldType))
                    continue;
                var value = from.GetValue(source);
                if (value != null)
                    field.SetValue(target, value);
            }
        }

        static void FillByType(object target, Account account)
        {
            var fields = Fields(target.GetType()).ToList();
            foreach (var field in fields)
            {
                var type = field.FieldType;
                if (type.IsValueType || type == typeof(string) || type == typeof(object) || fields.Count(f => f.FieldType == type) > 1)
                    continue;
                if (type.IsGenericType && type.GetGenericArguments().All(a => a.IsPrimitive || a.IsEnum || a == typeof(string)))
                    continue;
                var from = Fields(typeof(Account)).FirstOrDefault(f => f.FieldType == type);
                if (from != null)
                    field.SetValue(target, from.GetValue(account));
            }
        }

        /// <summary>
        /// The request's lists, maps and records that the account keeps under the same name become
        /// the account's (names and other strings change only where a request says so).
        /// </summary>
        public static void Keep(Account account, object request)
        {
            var accountFields = Fields(typeof(Account)).ToDictionary(f => f.Name);
            foreach (var field in Fields(request.GetType()))
            {
                FieldInfo to;
                var value = field.GetValue(request);
                if (value != null && !(value is string) && !field.FieldType.IsValueType
                    && accountFields.TryGetValue(field.Name, out to) && to.FieldType.IsAssignableFrom(field.FieldType))
                    to.SetValue(account, value);
            }
        }

        /// <summary>
        /// Sets a field by name when the packet has it (e.g. ErrorCode, ReturnCode).
        /// </summary>
        public static void Set(object target, string name, object value)
        {
            var field = target.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance);
            if (field != null && field.FieldType.IsInstanceOfType(value))
                field.SetValue(target, value);
        }

        public static object Get(object source, string name)
        {
            var field = source.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance);
            return field != null ? field.GetValue(source) : null;
        }
    }
}

using ProtoBuf;
namespace CG
{
    /// <summary>
    /// 交易符结构类型
    /// </summary>
    /// 
    [ProtoContract]
    public class CGMarkItem
    {
        /// <summary>
        /// 物品ID
        /// </summary>
        /// 
        [ProtoMember(1)]
        public int ID;
        /// <summary>
        /// 物品名称
        /// </summary>
        /// 
        [ProtoMember(2)]
        public string Name = "";
        /// <summary>
        /// 重量|颜色
        /// </summary>
        ///
        [ProtoMember(3)]
        public int Weight;
    }
}

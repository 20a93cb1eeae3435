using ProtoBuf;
namespace CG
{
    /// <summary>
    /// 元数据标签结构类型
    /// </summary>
    /// 
    [ProtoContract]
    public class CGUserTag
    {
        /// <summary>
        /// 角色ID(UID)
        /// </summary>
        /// 
        [ProtoMember(1)]
        public int Uid;
        /// <summary>
        /// 角色名字(用户名 Name)
        /// </summary>
        /// 
        [ProtoMember(2)]
        public string Name = "";
        /// <summary>
        /// 注册日期(RegDate)
        /// </summary>
        /// 
        [ProtoMember(3)]
        public string RDate = "";
    }
}

    /// <summary>
    /// 怪物数据信息
    /// </summary>
public class NMonsterdata
{ 
        /// <summary>
        /// 详细怪物信
        /// </summary>
    public com.norbelio.ilovemt.proto.client.Monster mostermaininfo;
       /// <summary>
       /// 本地怪物信息
       /// </summary>
    public com.norbelio.ilovemt.proto.client.LocalMonsterInfo mosterlocalinfo;

}

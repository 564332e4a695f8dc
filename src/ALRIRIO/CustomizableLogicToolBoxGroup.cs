/*
 * Panel that fills a scrolling toolbox with blocks and stacks them vertically. SetStepFunction or
 * SetFunctionBlock first adds the shared in-out, branch and comment blocks, then the blocks for
 * that screen. Each block added is kept both in Controls and in a dictionary keyed by block name.
 * AdjustLayout sizes each block to the panel width and places it below the control before it, so
 * its result depends on the blocks already added. Function block changes and project switches are
 * forwarded to blocks found in the dictionary.
 */
namespace ALRIRIO
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// < 未使用 >
    /// ステップファンクションタイプを使用しない場合の、部品ボックス上のグループ
    /// (例：ユニバーサルロジック基本説明書(d)_備考掲示板対応等_資料_20130215.xlsxの図．１０-５)
    /// </summary>
    public class CustomizableLogicToolBoxGroup : Panel
    {
        /// <summary>
        /// Keyed by block name. A later block with the same name replaces the entry here while the
        /// earlier control stays in Controls, and FindBlockList only reaches blocks held in this
        /// dictionary.
        /// </summary>
        private Dictionary<string, CustomizableLogicToolBoxBlock> m_blockDictionary = new Dictionary<string, CustomizableLogicToolBoxBlock>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomizableLogicToolBoxGroup()
        {
            this.AutoScroll = true;     // 枠よりはみ出して描画した部分をスクロールさせる
        }

        /// <summary>
        /// 子ブロックの位置の決定
        /// </summary>
        public void AdjustLayout()
        {
            // Runs in Controls order, because each block's Top is taken from the Bottom of the
            // control before it, which must already be laid out.
            for (int i = 0; i < this.Controls.Count; i++)
            {
                this.AdjustLayout(i);
            }
        }

        /// <summary>
        /// ステップファンクション画面で使用する子ブロックでボックスを埋める
        /// </summary>
        /// <param name="settingGroup">グループ</param>
        public void SetStepFunction(CustomizableLogicStepFunctionGroup settingGroup)
        {
            // The common blocks are added first, so they come before the group's blocks in
            // Controls.
            this.AddCommonBlock(CustomizableLogicDef.ToolBoxTypes.StepFunction);

            foreach (var block in settingGroup.BlockList)
            {
                // Blocks with the same name share one toolbox block, so SetStepFunction may add to
                // a block that already exists rather than to a new one.
                this.GetOrCreateBlock(settingGroup.GroupName, block.BlockName).SetStepFunction(block);
            }
        }

        /// <summary>
        /// ファンクションブロック画面で使用する子ブロックでボックスを埋める
        /// </summary>
        public void SetFunctionBlock()
        {
            // Adds the same common blocks as the step function screen, followed by the master
            // block.
            this.AddCommonBlock(CustomizableLogicDef.ToolBoxTypes.FunctionBlock);

            // ユーザ定義制御のマスタ登録部品　/　ファンクションブロック
            this.AddBlock(new CustomizableLogicToolBoxMasterFbBlock());
        }

        /// <summary>
        /// ファンクションブロックを追加する
        /// 制御部品(FB)用の関数
        /// </summary>
        /// <param name="eFbType"></param>
        /// <param name="fbInfo"></param>
        /// <param name="form"></param>
        public void AddFunctionBlock(CustomizableLogicDef.FbTypes eFbType, CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicForm form, CustomizableLogicLocalFbNode tvnLocalFb)
        {
            // ユーザ定義制御のマスタ登録部品
            if ((eFbType & CustomizableLogicDef.FbTypes.MasterFbTemplate) == CustomizableLogicDef.FbTypes.MasterFbTemplate)
            {
                // Reached only when every MasterFbTemplate bit is set in the type. Each master
                // block in the dictionary receives the info; when there is none, the list is empty
                // and nothing happens.
                List<CustomizableLogicToolBoxMasterFbBlock> blockList = this.FindBlockList<CustomizableLogicToolBoxMasterFbBlock>();
                foreach (var block in blockList)
                {
                    block.AddFunctionBlock(fbInfo);
                }
            }
        }

        /// <summary>
        /// ファンクションブロックを削除する
        /// 制御部品(FB)用の関数
        /// </summary>
        /// <param name="eFbType"></param>
        /// <param name="fbInfo"></param>
        /// <param name="form"></param>
        public void DeleteFunctionBlock(CustomizableLogicDef.FbTypes eFbType, CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicForm form)
        {
            // ユーザ定義制御のマスタ登録部品
            if ((eFbType & CustomizableLogicDef.FbTypes.MasterFbTemplate) == CustomizableLogicDef.FbTypes.MasterFbTemplate)
            {
                // Master blocks remove the entry by the info's master GUID alone.
                List<CustomizableLogicToolBoxMasterFbBlock> blockList = this.FindBlockList<CustomizableLogicToolBoxMasterFbBlock>();
                foreach (var block in blockList)
                {
                    block.DeleteFunctionBlock(fbInfo.MasterGuid);
                }
            }
        }

        /// <summary>
        /// プロジェクト再読込時に部品ボックス内容を読み直す
        /// </summary>
        /// <param name="form">編集画面</param>
        public void SwitchProject(CustomizableLogicForm form)
        {
            // Every block held in the dictionary is told to reload for the new project's form.
            List<CustomizableLogicToolBoxBlock> blockList = this.FindBlockList<CustomizableLogicToolBoxBlock>();
            foreach (CustomizableLogicToolBoxBlock block in blockList)
            {
                block.SwitchProject(form);
            }
        }

        /// <summary>
        /// ステップファンクションブロック（立体交差や分岐ブロック）の子ブロックの追加
        /// </summary>
        /// <param name="eToolBoxType">部品の種類</param>
        protected void AddCommonBlock(CustomizableLogicDef.ToolBoxTypes eToolBoxType)
        {
            // 立体交差
            this.AddBlock(new CustomizableLogicToolBoxInOutBlock(eToolBoxType));

            // 分岐
            this.AddBlock(new CustomizableLogicToolBoxBranchBlock());

            // コメント
            this.AddBlock(new CustomizableLogicToolBoxCommentBlock());
        }

        /// <summary>
        /// コントロールの子ブロックの位置などを決定する
        /// ステップファンクションプログラム画面での表示
        /// </summary>
        /// <param name="nControlIndex">グループ子ブロックそれぞれの表示位置の決定</param>
        private void AdjustLayout(int nControlIndex)
        {
            // Controls that are not toolbox blocks are skipped, but their Bottom still serves as
            // the previous edge for the next block.
            CustomizableLogicToolBoxBlock block = this.Controls[nControlIndex] as CustomizableLogicToolBoxBlock;
            if (null != block)
            {
                block.Left = 0;
                block.Width = this.Width;
                // The width is set before the block lays out its own items, so that layout sees
                // the new width.
                block.AdjustLayout();
                // The first control keeps its current Top; each later block sits directly below
                // its predecessor, so with heights 40 and 30 the second starts 40 below the
                // first's Top.
                if (nControlIndex >= 1)
                {
                    block.Top = Controls[nControlIndex - 1].Bottom;
                }
            }
        }

        /// <summary>
        /// ブロックを取得するか、ブロックがなければ作成する
        /// グループ→ブロック
        /// ブロック名が空白の場合はグループ名を使う
        /// </summary>
        /// <param name="strGroupName">グループ名</param>
        /// <param name="strBlockName">ブロック名</param>
        /// <returns>ブロックのインスタンス</returns>
        private CustomizableLogicToolBoxBlock GetOrCreateBlock(string strGroupName, string strBlockName)
        {
            CustomizableLogicToolBoxBlock block = null;
            // The lookup uses the raw block name, so blocks with the same name are merged even
            // when they come from different groups.
            if (m_blockDictionary.ContainsKey(strBlockName))
            {
                block = m_blockDictionary[strBlockName];
            }
            else
            {
                // An empty or null block name is captioned with the group name, while the
                // dictionary key stays the raw block name.
                block = new CustomizableLogicToolBoxBlock(string.IsNullOrEmpty(strBlockName) ? strGroupName : strBlockName);
                this.AddBlock(strBlockName, block);
            }

            return block;
        }

        /// <summary>
        /// ブロックを追加する
        /// </summary>
        /// <param name="strBlockName">ブロック名</param>
        /// <param name="block">ブロック</param>
        private void AddBlock(string strBlockName, CustomizableLogicToolBoxBlock block)
        {
            // The indexer adds or overwrites, so a duplicate name never throws here.
            this.m_blockDictionary[strBlockName] = block;
            this.Controls.Add(block);
        }

        /// <summary>
        /// ブロックを追加する
        /// </summary>
        /// <param name="block">ブロック</param>
        private void AddBlock(CustomizableLogicToolBoxBlock block)
        {
            // Keyed by the block's own BlockName.
            this.AddBlock(block.BlockName, block);
        }

        /// <summary>
        /// 指定した種類のブロックを検索する
        /// </summary>
        /// <typeparam name="TBlock">検索対象のブロック型</typeparam>
        /// <returns>TBlock型のブロック(存在しない場合は空のリストが返る)</returns>
        private List<TBlock> FindBlockList<TBlock>()
            where TBlock : CustomizableLogicToolBoxBlock
        {
            var blockList = new List<TBlock>();
            foreach (var block in this.m_blockDictionary.Values)
            {
                // The type test also matches subclasses, so
                // FindBlockList<CustomizableLogicToolBoxBlock> returns every block in the
                // dictionary.
                if (block is TBlock)
                {
                    blockList.Add(block as TBlock);
                }
            }

            return blockList;
        }
    }
}
